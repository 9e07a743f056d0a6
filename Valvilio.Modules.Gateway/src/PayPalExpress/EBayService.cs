namespace Valvilio.Modules.Gateway.PayPalExpress {
    using System.Xml.Serialization;
    using System;
    using System.ComponentModel;
    using System.Web.Services.Protocols;
    using System.Web.Services;
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ebay:apis:eBLBaseComponents")]
    public enum APIType {
        
        /// <remarks/>
        CHECKOUT_AUTHORIZATION,
        
        /// <remarks/>
        CHECKOUT_SALE,
        
        /// <remarks/>
        REFUND_TRANSACTION,
    }
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ebay:apis:eBLBaseComponents")]
    public enum AckCodeType {
        
        /// <remarks/>
        Success,
        
        /// <remarks/>
        Failure,
        
        /// <remarks/>
        Warning,
        
        /// <remarks/>
        SuccessWithWarning,
        
        /// <remarks/>
        FailureWithWarning,
        
        /// <remarks/>
        PartialSuccess,
        
        /// <remarks/>
        CustomCode,
    }
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ebay:apis:eBLBaseComponents")]
    public enum AddressNormalizationStatusCodeType {
        
        /// <remarks/>
        None,
        
        /// <remarks/>
        Normalized,
        
        /// <remarks/>
        Unnormalized,
        
        /// <remarks/>
        UserPreferred,
    }
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ebay:apis:eBLBaseComponents")]
    public enum AddressOwnerCodeType {
        
        /// <remarks/>
        PayPal,
        
        /// <remarks/>
        eBay,
        
        /// <remarks/>
        CustomCode,
    }
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ebay:apis:eBLBaseComponents")]
    public enum AddressStatusCodeType {
        
        /// <remarks/>
        None,
        
        /// <remarks/>
        Confirmed,
        
        /// <remarks/>
        Unconfirmed,
    }
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ebay:apis:eBLBaseComponents")]
    public enum AllowedPaymentMethodType {
        
        /// <remarks/>
        Default,
        
        /// <remarks/>
        InstantPaymentOnly,
        
        /// <remarks/>
        AnyFundingSource,
        
        /// <remarks/>
        InstantFundingSource,
    }
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ebay:apis:eBLBaseComponents")]
    public enum ApprovalSubTypeType {
        
        /// <remarks/>
        None,
        
        /// <remarks/>
        MerchantInitiatedBilling,
        
        /// <remarks/>
        MerchantInitiatedBillingSingleAgreement,
        
        /// <remarks/>
        ChannelInitiatedBilling,
    }
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ebay:apis:eBLBaseComponents")]
    public enum ApprovalTypeType {
        
        /// <remarks/>
        BillingAgreement,
        
        /// <remarks/>
        Profile,
    }
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ebay:apis:eBLBaseComponents")]
    public enum AutoBillType {
        
        /// <remarks/>
        NoAutoBill,
        
        /// <remarks/>
        AddToNextBilling,
    }
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ebay:apis:eBLBaseComponents")]
    public enum AverageMonthlyVolumeType {
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("AverageMonthlyVolume-Not-Applicable")]
        AverageMonthlyVolumeNotApplicable,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("AverageMonthlyVolume-Range1")]
        AverageMonthlyVolumeRange1,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("AverageMonthlyVolume-Range2")]
        AverageMonthlyVolumeRange2,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("AverageMonthlyVolume-Range3")]
        AverageMonthlyVolumeRange3,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("AverageMonthlyVolume-Range4")]
        AverageMonthlyVolumeRange4,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("AverageMonthlyVolume-Range5")]
        AverageMonthlyVolumeRange5,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("AverageMonthlyVolume-Range6")]
        AverageMonthlyVolumeRange6,
    }
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ebay:apis:eBLBaseComponents")]
    public enum AverageTransactionPriceType {
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("AverageTransactionPrice-Not-Applicable")]
        AverageTransactionPriceNotApplicable,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("AverageTransactionPrice-Range1")]
        AverageTransactionPriceRange1,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("AverageTransactionPrice-Range2")]
        AverageTransactionPriceRange2,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("AverageTransactionPrice-Range3")]
        AverageTransactionPriceRange3,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("AverageTransactionPrice-Range4")]
        AverageTransactionPriceRange4,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("AverageTransactionPrice-Range5")]
        AverageTransactionPriceRange5,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("AverageTransactionPrice-Range6")]
        AverageTransactionPriceRange6,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("AverageTransactionPrice-Range7")]
        AverageTransactionPriceRange7,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("AverageTransactionPrice-Range8")]
        AverageTransactionPriceRange8,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("AverageTransactionPrice-Range9")]
        AverageTransactionPriceRange9,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("AverageTransactionPrice-Range10")]
        AverageTransactionPriceRange10,
    }
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ebay:apis:eBLBaseComponents")]
    public enum BankAccountTypeType {
        
        /// <remarks/>
        Checking,
        
        /// <remarks/>
        Savings,
    }
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ebay:apis:eBLBaseComponents")]
    public enum BillingCodeType {
        
        /// <remarks/>
        None,
        
        /// <remarks/>
        MerchantInitiatedBilling,
        
        /// <remarks/>
        RecurringPayments,
        
        /// <remarks/>
        MerchantInitiatedBillingSingleAgreement,
        
        /// <remarks/>
        ChannelInitiatedBilling,
    }
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ebay:apis:eBLBaseComponents")]
    public enum BillingPeriodType {
        
        /// <remarks/>
        NoBillingPeriodType,
        
        /// <remarks/>
        Day,
        
        /// <remarks/>
        Week,
        
        /// <remarks/>
        SemiMonth,
        
        /// <remarks/>
        Month,
        
        /// <remarks/>
        Year,
    }
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ebay:apis:eBLBaseComponents")]
    public enum BoardingStatusType {
        
        /// <remarks/>
        Unknown,
        
        /// <remarks/>
        Completed,
        
        /// <remarks/>
        Cancelled,
        
        /// <remarks/>
        Pending,
    }
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ebay:apis:eBLBaseComponents")]
    public enum BusinessCategoryType {
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("Category-Unspecified")]
        CategoryUnspecified,
        
        /// <remarks/>
        Antiques,
        
        /// <remarks/>
        Arts,
        
        /// <remarks/>
        Automotive,
        
        /// <remarks/>
        Beauty,
        
        /// <remarks/>
        Books,
        
        /// <remarks/>
        Business,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("Cameras-and-Photography")]
        CamerasandPhotography,
        
        /// <remarks/>
        Clothing,
        
        /// <remarks/>
        Collectibles,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("Computer-Hardware-and-Software")]
        ComputerHardwareandSoftware,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("Culture-and-Religion")]
        CultureandReligion,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("Electronics-and-Telecom")]
        ElectronicsandTelecom,
        
        /// <remarks/>
        Entertainment,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("Entertainment-Memorabilia")]
        EntertainmentMemorabilia,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("Food-Drink-and-Nutrition")]
        FoodDrinkandNutrition,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("Gifts-and-Flowers")]
        GiftsandFlowers,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("Hobbies-Toys-and-Games")]
        HobbiesToysandGames,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("Home-and-Garden")]
        HomeandGarden,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("Internet-and-Network-Services")]
        InternetandNetworkServices,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("Media-and-Entertainment")]
        MediaandEntertainment,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("Medical-and-Pharmaceutical")]
        MedicalandPharmaceutical,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("Money-Service-Businesses")]
        MoneyServiceBusinesses,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("Non-Profit-Political-and-Religion")]
        NonProfitPoliticalandReligion,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("Not-Elsewhere-Classified")]
        NotElsewhereClassified,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("Pets-and-Animals")]
        PetsandAnimals,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("Real-Estate")]
        RealEstate,
        
        /// <remarks/>
        Services,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("Sports-and-Recreation")]
        SportsandRecreation,
        
        /// <remarks/>
        Travel,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("Other-Categories")]
        OtherCategories,
    }
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ebay:apis:eBLBaseComponents")]
    public enum APIAuthenticationType {
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("Auth-None")]
        AuthNone,
        
        /// <remarks/>
        Cert,
        
        /// <remarks/>
        Sign,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.2556.0")]
    public delegate void AddressVerifyCompletedEventHandler(object sender, AddressVerifyCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.2556.0")]
    public delegate void BillAgreementUpdateCompletedEventHandler(object sender, BillAgreementUpdateCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.2556.0")]
    public delegate void BillOutstandingAmountCompletedEventHandler(object sender, BillOutstandingAmountCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.2556.0")]
    public delegate void BillUserCompletedEventHandler(object sender, BillUserCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.2556.0")]
    public delegate void BMButtonSearchCompletedEventHandler(object sender, BMButtonSearchCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.2556.0")]
    public delegate void BMCreateButtonCompletedEventHandler(object sender, BMCreateButtonCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.2556.0")]
    public delegate void BMGetButtonDetailsCompletedEventHandler(object sender, BMGetButtonDetailsCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.2556.0")]
    public delegate void BMGetInventoryCompletedEventHandler(object sender, BMGetInventoryCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.2556.0")]
    public delegate void BMManageButtonStatusCompletedEventHandler(object sender, BMManageButtonStatusCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.2556.0")]
    public delegate void BMSetInventoryCompletedEventHandler(object sender, BMSetInventoryCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.2556.0")]
    public delegate void BMUpdateButtonCompletedEventHandler(object sender, BMUpdateButtonCompletedEventArgs e);
}
