using System.Xml.Serialization;

namespace Valvilio.Modules.Gateway.CyberSource {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1064.2")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:schemas-cybersource-com:transaction-data-1.123")]
    public partial class PayPalPreapprovedUpdateService : object, System.ComponentModel.INotifyPropertyChanged {
        private string mpIDField;

        private string reconciliationIDField;

        private string runField;

        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string mpID {
            get {
                return this.mpIDField;
            }
            set {
                this.mpIDField = value;
                this.RaisePropertyChanged("mpID");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string reconciliationID {
            get {
                return this.reconciliationIDField;
            }
            set {
                this.reconciliationIDField = value;
                this.RaisePropertyChanged("reconciliationID");
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string run {
            get {
                return this.runField;
            }
            set {
                this.runField = value;
                this.RaisePropertyChanged("run");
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
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1064.2")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:schemas-cybersource-com:transaction-data-1.123")]
    public partial class PayPalPreapprovedPaymentService : object, System.ComponentModel.INotifyPropertyChanged {
        private string mpIDField;

        private string reconciliationIDField;

        private string runField;

        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string mpID {
            get {
                return this.mpIDField;
            }
            set {
                this.mpIDField = value;
                this.RaisePropertyChanged("mpID");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string reconciliationID {
            get {
                return this.reconciliationIDField;
            }
            set {
                this.reconciliationIDField = value;
                this.RaisePropertyChanged("reconciliationID");
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string run {
            get {
                return this.runField;
            }
            set {
                this.runField = value;
                this.RaisePropertyChanged("run");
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
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1064.2")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:schemas-cybersource-com:transaction-data-1.123")]
    public partial class PayPalButtonCreateService : object, System.ComponentModel.INotifyPropertyChanged {
        private string buttonTypeField;

        private string reconciliationIDField;

        private string runField;

        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string buttonType {
            get {
                return this.buttonTypeField;
            }
            set {
                this.buttonTypeField = value;
                this.RaisePropertyChanged("buttonType");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string reconciliationID {
            get {
                return this.reconciliationIDField;
            }
            set {
                this.reconciliationIDField = value;
                this.RaisePropertyChanged("reconciliationID");
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string run {
            get {
                return this.runField;
            }
            set {
                this.runField = value;
                this.RaisePropertyChanged("run");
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
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1064.2")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:schemas-cybersource-com:transaction-data-1.123")]
    public partial class LodgingData : object, System.ComponentModel.INotifyPropertyChanged {
        private string checkInDateField;

        private string checkOutDateField;

        private string dailyRoomRate1Field;

        private string dailyRoomRate2Field;

        private string dailyRoomRate3Field;

        private string roomNights1Field;

        private string roomNights2Field;

        private string roomNights3Field;

        private string guestSmokingPreferenceField;

        private string numberOfRoomsBookedField;

        private string numberOfGuestsField;

        private string roomBedTypeField;

        private string roomTaxElementsField;

        private string roomRateTypeField;

        private string guestNameField;

        private string customerServicePhoneNumberField;

        private string corporateClientCodeField;

        private string promotionalCodeField;

        private string additionalCouponField;

        private string roomLocationField;

        private string specialProgramCodeField;

        private string taxField;

        private string prepaidCostField;

        private string foodAndBeverageCostField;

        private string roomTaxField;

        private string adjustmentAmountField;

        private string phoneCostField;

        private string restaurantCostField;

        private string roomServiceCostField;

        private string miniBarCostField;

        private string laundryCostField;

        private string miscellaneousCostField;

        private string giftShopCostField;

        private string movieCostField;

        private string healthClubCostField;

        private string valetParkingCostField;

        private string cashDisbursementCostField;

        private string nonRoomCostField;

        private string businessCenterCostField;

        private string loungeBarCostField;

        private string transportationCostField;

        private string gratuityCostField;

        private string conferenceRoomCostField;

        private string audioVisualCostField;

        private string banquetCostField;

        private string internetAccessCostField;

        private string earlyCheckOutCostField;

        private string nonRoomTaxField;

        private string travelAgencyCodeField;

        private string travelAgencyNameField;

        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string checkInDate {
            get {
                return this.checkInDateField;
            }
            set {
                this.checkInDateField = value;
                this.RaisePropertyChanged("checkInDate");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string checkOutDate {
            get {
                return this.checkOutDateField;
            }
            set {
                this.checkOutDateField = value;
                this.RaisePropertyChanged("checkOutDate");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public string dailyRoomRate1 {
            get {
                return this.dailyRoomRate1Field;
            }
            set {
                this.dailyRoomRate1Field = value;
                this.RaisePropertyChanged("dailyRoomRate1");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public string dailyRoomRate2 {
            get {
                return this.dailyRoomRate2Field;
            }
            set {
                this.dailyRoomRate2Field = value;
                this.RaisePropertyChanged("dailyRoomRate2");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public string dailyRoomRate3 {
            get {
                return this.dailyRoomRate3Field;
            }
            set {
                this.dailyRoomRate3Field = value;
                this.RaisePropertyChanged("dailyRoomRate3");
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(DataType="integer", Order=5)]
        public string roomNights1 {
            get {
                return this.roomNights1Field;
            }
            set {
                this.roomNights1Field = value;
                this.RaisePropertyChanged("roomNights1");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer", Order=6)]
        public string roomNights2 {
            get {
                return this.roomNights2Field;
            }
            set {
                this.roomNights2Field = value;
                this.RaisePropertyChanged("roomNights2");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer", Order=7)]
        public string roomNights3 {
            get {
                return this.roomNights3Field;
            }
            set {
                this.roomNights3Field = value;
                this.RaisePropertyChanged("roomNights3");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=8)]
        public string guestSmokingPreference {
            get {
                return this.guestSmokingPreferenceField;
            }
            set {
                this.guestSmokingPreferenceField = value;
                this.RaisePropertyChanged("guestSmokingPreference");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer", Order=9)]
        public string numberOfRoomsBooked {
            get {
                return this.numberOfRoomsBookedField;
            }
            set {
                this.numberOfRoomsBookedField = value;
                this.RaisePropertyChanged("numberOfRoomsBooked");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer", Order=10)]
        public string numberOfGuests {
            get {
                return this.numberOfGuestsField;
            }
            set {
                this.numberOfGuestsField = value;
                this.RaisePropertyChanged("numberOfGuests");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=11)]
        public string roomBedType {
            get {
                return this.roomBedTypeField;
            }
            set {
                this.roomBedTypeField = value;
                this.RaisePropertyChanged("roomBedType");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=12)]
        public string roomTaxElements {
            get {
                return this.roomTaxElementsField;
            }
            set {
                this.roomTaxElementsField = value;
                this.RaisePropertyChanged("roomTaxElements");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=13)]
        public string roomRateType {
            get {
                return this.roomRateTypeField;
            }
            set {
                this.roomRateTypeField = value;
                this.RaisePropertyChanged("roomRateType");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=14)]
        public string guestName {
            get {
                return this.guestNameField;
            }
            set {
                this.guestNameField = value;
                this.RaisePropertyChanged("guestName");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=15)]
        public string customerServicePhoneNumber {
            get {
                return this.customerServicePhoneNumberField;
            }
            set {
                this.customerServicePhoneNumberField = value;
                this.RaisePropertyChanged("customerServicePhoneNumber");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=16)]
        public string corporateClientCode {
            get {
                return this.corporateClientCodeField;
            }
            set {
                this.corporateClientCodeField = value;
                this.RaisePropertyChanged("corporateClientCode");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=17)]
        public string promotionalCode {
            get {
                return this.promotionalCodeField;
            }
            set {
                this.promotionalCodeField = value;
                this.RaisePropertyChanged("promotionalCode");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=18)]
        public string additionalCoupon {
            get {
                return this.additionalCouponField;
            }
            set {
                this.additionalCouponField = value;
                this.RaisePropertyChanged("additionalCoupon");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=19)]
        public string roomLocation {
            get {
                return this.roomLocationField;
            }
            set {
                this.roomLocationField = value;
                this.RaisePropertyChanged("roomLocation");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=20)]
        public string specialProgramCode {
            get {
                return this.specialProgramCodeField;
            }
            set {
                this.specialProgramCodeField = value;
                this.RaisePropertyChanged("specialProgramCode");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=21)]
        public string tax {
            get {
                return this.taxField;
            }
            set {
                this.taxField = value;
                this.RaisePropertyChanged("tax");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=22)]
        public string prepaidCost {
            get {
                return this.prepaidCostField;
            }
            set {
                this.prepaidCostField = value;
                this.RaisePropertyChanged("prepaidCost");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=23)]
        public string foodAndBeverageCost {
            get {
                return this.foodAndBeverageCostField;
            }
            set {
                this.foodAndBeverageCostField = value;
                this.RaisePropertyChanged("foodAndBeverageCost");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=24)]
        public string roomTax {
            get {
                return this.roomTaxField;
            }
            set {
                this.roomTaxField = value;
                this.RaisePropertyChanged("roomTax");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=25)]
        public string adjustmentAmount {
            get {
                return this.adjustmentAmountField;
            }
            set {
                this.adjustmentAmountField = value;
                this.RaisePropertyChanged("adjustmentAmount");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=26)]
        public string phoneCost {
            get {
                return this.phoneCostField;
            }
            set {
                this.phoneCostField = value;
                this.RaisePropertyChanged("phoneCost");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=27)]
        public string restaurantCost {
            get {
                return this.restaurantCostField;
            }
            set {
                this.restaurantCostField = value;
                this.RaisePropertyChanged("restaurantCost");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=28)]
        public string roomServiceCost {
            get {
                return this.roomServiceCostField;
            }
            set {
                this.roomServiceCostField = value;
                this.RaisePropertyChanged("roomServiceCost");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=29)]
        public string miniBarCost {
            get {
                return this.miniBarCostField;
            }
            set {
                this.miniBarCostField = value;
                this.RaisePropertyChanged("miniBarCost");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=30)]
        public string laundryCost {
            get {
                return this.laundryCostField;
            }
            set {
                this.laundryCostField = value;
                this.RaisePropertyChanged("laundryCost");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=31)]
        public string miscellaneousCost {
            get {
                return this.miscellaneousCostField;
            }
            set {
                this.miscellaneousCostField = value;
                this.RaisePropertyChanged("miscellaneousCost");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=32)]
        public string giftShopCost {
            get {
                return this.giftShopCostField;
            }
            set {
                this.giftShopCostField = value;
                this.RaisePropertyChanged("giftShopCost");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=33)]
        public string movieCost {
            get {
                return this.movieCostField;
            }
            set {
                this.movieCostField = value;
                this.RaisePropertyChanged("movieCost");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=34)]
        public string healthClubCost {
            get {
                return this.healthClubCostField;
            }
            set {
                this.healthClubCostField = value;
                this.RaisePropertyChanged("healthClubCost");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=35)]
        public string valetParkingCost {
            get {
                return this.valetParkingCostField;
            }
            set {
                this.valetParkingCostField = value;
                this.RaisePropertyChanged("valetParkingCost");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=36)]
        public string cashDisbursementCost {
            get {
                return this.cashDisbursementCostField;
            }
            set {
                this.cashDisbursementCostField = value;
                this.RaisePropertyChanged("cashDisbursementCost");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=37)]
        public string nonRoomCost {
            get {
                return this.nonRoomCostField;
            }
            set {
                this.nonRoomCostField = value;
                this.RaisePropertyChanged("nonRoomCost");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=38)]
        public string businessCenterCost {
            get {
                return this.businessCenterCostField;
            }
            set {
                this.businessCenterCostField = value;
                this.RaisePropertyChanged("businessCenterCost");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=39)]
        public string loungeBarCost {
            get {
                return this.loungeBarCostField;
            }
            set {
                this.loungeBarCostField = value;
                this.RaisePropertyChanged("loungeBarCost");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=40)]
        public string transportationCost {
            get {
                return this.transportationCostField;
            }
            set {
                this.transportationCostField = value;
                this.RaisePropertyChanged("transportationCost");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=41)]
        public string gratuityCost {
            get {
                return this.gratuityCostField;
            }
            set {
                this.gratuityCostField = value;
                this.RaisePropertyChanged("gratuityCost");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=42)]
        public string conferenceRoomCost {
            get {
                return this.conferenceRoomCostField;
            }
            set {
                this.conferenceRoomCostField = value;
                this.RaisePropertyChanged("conferenceRoomCost");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=43)]
        public string audioVisualCost {
            get {
                return this.audioVisualCostField;
            }
            set {
                this.audioVisualCostField = value;
                this.RaisePropertyChanged("audioVisualCost");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=44)]
        public string banquetCost {
            get {
                return this.banquetCostField;
            }
            set {
                this.banquetCostField = value;
                this.RaisePropertyChanged("banquetCost");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=45)]
        public string internetAccessCost {
            get {
                return this.internetAccessCostField;
            }
            set {
                this.internetAccessCostField = value;
                this.RaisePropertyChanged("internetAccessCost");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=46)]
        public string earlyCheckOutCost {
            get {
                return this.earlyCheckOutCostField;
            }
            set {
                this.earlyCheckOutCostField = value;
                this.RaisePropertyChanged("earlyCheckOutCost");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=47)]
        public string nonRoomTax {
            get {
                return this.nonRoomTaxField;
            }
            set {
                this.nonRoomTaxField = value;
                this.RaisePropertyChanged("nonRoomTax");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=48)]
        public string travelAgencyCode {
            get {
                return this.travelAgencyCodeField;
            }
            set {
                this.travelAgencyCodeField = value;
                this.RaisePropertyChanged("travelAgencyCode");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=49)]
        public string travelAgencyName {
            get {
                return this.travelAgencyNameField;
            }
            set {
                this.travelAgencyNameField = value;
                this.RaisePropertyChanged("travelAgencyName");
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
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1064.2")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:schemas-cybersource-com:transaction-data-1.123")]
    public partial class Service : object, System.ComponentModel.INotifyPropertyChanged {
        private string categoryCodeField;

        private string subcategoryCodeField;

        private string idField;

        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string categoryCode {
            get {
                return this.categoryCodeField;
            }
            set {
                this.categoryCodeField = value;
                this.RaisePropertyChanged("categoryCode");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string subcategoryCode {
            get {
                return this.subcategoryCodeField;
            }
            set {
                this.subcategoryCodeField = value;
                this.RaisePropertyChanged("subcategoryCode");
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

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1064.2")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "urn:schemas-cybersource-com:transaction-data-1.123")]
    public partial class AncillaryData : object, System.ComponentModel.INotifyPropertyChanged
    {
        private string ticketNumberField;

        private string passengerNameField;

        private string connectedTicketNumberField;

        private string creditReasonIndicatorField;

        private Service[] serviceField;

        [System.Xml.Serialization.XmlElementAttribute(Order = 0)]
        public string ticketNumber
        {
            get
            {
                return this.ticketNumberField;
            }
            set
            {
                this.ticketNumberField = value;
                this.RaisePropertyChanged("ticketNumber");
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order = 1)]
        public string passengerName
        {
            get
            {
                return this.passengerNameField;
            }
            set
            {
                this.passengerNameField = value;
                this.RaisePropertyChanged("passengerName");
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order = 2)]
        public string connectedTicketNumber
        {
            get
            {
                return this.connectedTicketNumberField;
            }
            set
            {
                this.connectedTicketNumberField = value;
                this.RaisePropertyChanged("connectedTicketNumber");
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order = 3)]
        public string creditReasonIndicator
        {
            get
            {
                return this.creditReasonIndicatorField;
            }
            set
            {
                this.creditReasonIndicatorField = value;
                this.RaisePropertyChanged("creditReasonIndicator");
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("service", Order = 4)]
        public Service[] service
        {
            get
            {
                return this.serviceField;
            }
            set
            {
                this.serviceField = value;
                this.RaisePropertyChanged("service");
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
